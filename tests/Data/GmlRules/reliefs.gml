<?xml version="1.0" encoding="UTF-8"?>
<core:CityModel xmlns:core="http://www.opengis.net/citygml/2.0" xmlns:dem="http://www.opengis.net/citygml/relief/2.0" xmlns:gml="http://www.opengis.net/gml">
	<core:cityObjectMember>
		<dem:ReliefFeature gml:id="R_T1">
			<dem:lod>1</dem:lod>
			<dem:reliefComponent>
				<dem:TINRelief gml:id="T1">
					<dem:lod>1</dem:lod>
					<dem:tin><gml:TriangulatedSurface><gml:trianglePatches>
							<gml:Triangle><gml:exterior><gml:LinearRing><gml:posList>0 0 0 4 0 0 0 3 0 0 0 0</gml:posList></gml:LinearRing></gml:exterior></gml:Triangle>
					</gml:trianglePatches></gml:TriangulatedSurface></dem:tin>
				</dem:TINRelief>
			</dem:reliefComponent>
		</dem:ReliefFeature>
	</core:cityObjectMember>
	<core:cityObjectMember>
		<dem:ReliefFeature gml:id="R_T2">
			<dem:lod>1</dem:lod>
			<dem:reliefComponent>
				<dem:TINRelief gml:id="T2">
					<dem:lod>1</dem:lod>
					<dem:tin><gml:TriangulatedSurface><gml:trianglePatches>
							<gml:Triangle><gml:exterior><gml:LinearRing><gml:posList>0 0 0 10 0 0 10 10 2 0 0 0</gml:posList></gml:LinearRing></gml:exterior></gml:Triangle>
							<gml:Triangle><gml:exterior><gml:LinearRing><gml:posList>0 0 0 10 10 2 0 10 2 0 0 0</gml:posList></gml:LinearRing></gml:exterior></gml:Triangle>
					</gml:trianglePatches></gml:TriangulatedSurface></dem:tin>
				</dem:TINRelief>
			</dem:reliefComponent>
		</dem:ReliefFeature>
	</core:cityObjectMember>
	<core:cityObjectMember>
		<dem:ReliefFeature gml:id="R_T3">
			<dem:lod>1</dem:lod>
			<dem:reliefComponent>
				<dem:TINRelief gml:id="T3">
					<dem:lod>1</dem:lod>
					<dem:tin><gml:TriangulatedSurface><gml:trianglePatches>
							<gml:Triangle><gml:exterior><gml:LinearRing><gml:posList>0 0 0 60 0 0 60 10 20 0 0 0</gml:posList></gml:LinearRing></gml:exterior></gml:Triangle>
							<gml:Triangle><gml:exterior><gml:LinearRing><gml:posList>0 0 0 60 10 20 0 10 20 0 0 0</gml:posList></gml:LinearRing></gml:exterior></gml:Triangle>
							<gml:Triangle><gml:exterior><gml:LinearRing><gml:posList>0 0 0 30 -5 10 60 0 0 0 0 0</gml:posList></gml:LinearRing></gml:exterior></gml:Triangle>
					</gml:trianglePatches></gml:TriangulatedSurface></dem:tin>
				</dem:TINRelief>
			</dem:reliefComponent>
		</dem:ReliefFeature>
	</core:cityObjectMember>
</core:CityModel>
